// Customers page: the table with its Active pane.
const CUSTOMER_TABLE = '#admin-panel-customer-index-table';

$(function () {
    LAM.table(CUSTOMER_TABLE, '/AdminPanel/Customer/Load', [
        { data: 'name', title: 'common.admin_panel.customer.name', searchable: true, render: LAM.escape },
        { data: 'email', title: 'common.admin_panel.customer.email', searchable: true, render: LAM.escape },
        { data: 'phone', title: 'common.admin_panel.customer.phone', searchable: true, render: LAM.escape },
        { data: 'city', title: 'common.admin_panel.customer.city', searchable: true, render: LAM.escape },
        { data: 'country', title: 'common.admin_panel.customer.country', searchable: true, render: LAM.escape },
        { data: 'licensesCount', title: 'web.global.admin_panel.licenses', orderable: false },
        { data: 'active', title: 'common.admin_panel.customer.active', pane: true, render: x => LAM.text(x ? 'web.global.active' : 'web.global.inactive') },
        {
            data: 'id', orderable: false, className: 'text-end', render: id => '<div class="btn-list justify-content-end">' +
                LAM.modalButton('#customer-update-modal', { id }, LAM.text('web.admin_panel.customer.update_modal_title')) +
                LAM.modalButton('#customer-delete-modal', { id }, LAM.text('web.global.delete'), 'btn-danger') + '</div>'
        }
    ]);
});
