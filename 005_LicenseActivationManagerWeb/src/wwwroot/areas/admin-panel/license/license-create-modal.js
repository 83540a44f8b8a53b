// Create licence: product and customer lists, a fresh activation key, the chosen product's
// features and limitations.
$(function () {
    let products = [];
    const $form = $('#license-create-modal form');

    LAM.modalForm('#license-create-modal', {
        load: '/AdminPanel/License/Create',
        submit: '/AdminPanel/License/Create',
        table: LICENSE_TABLE,
        onLoad: function () {
            $.when($.getJSON('/AdminPanel/License/LoadProducts'), $.getJSON('/AdminPanel/License/LoadCustomers')).done((productsResponse, customersResponse) => {
                products = productsResponse[0];
                const empty = `<option value="">${LAM.escape(LAM.text('web.global.select'))}</option>`;
                $form.find('[name="ProductId"]').html(empty + products.map(x => `<option value="${x.id}">${LAM.escape(x.name)}</option>`).join(''));
                $form.find('[name="CustomerId"]').html(empty + customersResponse[0].map(x => `<option value="${x.key}">${LAM.escape(x.value)}</option>`).join(''));
                renderLicenseProduct($form, null, [], {});
            });
        },
        beforeSubmit: skipEmptyLimitations
    });

    $form.find('[name="ProductId"]').on('change', function () {
        renderLicenseProduct($form, products.find(x => x.id === this.value), [], {});
    });
});
